/*
 * Property-bag types that carry database provisioning requests and results; every class derives
 * from StatusPDto, either directly or through DatabaseBasePDto, which gathers the shared server,
 * credential, path and database-list fields. Creation, backup and move types build on that base,
 * while result types wrap a single flag, list, size or path.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Databases
{
    public class DatabaseBasePDto : StatusPDto
    {
        public string DatabaseName { get; set; }
        public string ServerName { get; set; }
        public string AdminName { get; set; }
        public string AdminPassword { get; set; }
        public string IpAddress { get; set; }
        /// <summary>
        /// The port is kept as a string here, unlike the int port on the server settings type.
        /// </summary>
        public string Port { get; set; }
        public string Provider { get; set; }
        public bool SkipUser { get; set; }
        public string DevicePath { get; set; }
        public string DatabasePath { get; set; }
        public string DatabaseUserName { get; set; }
        public string DatabaseUserPassword { get; set; }
        /// <summary>
        /// None of these list properties has an initializer, so each stays null until a caller
        /// assigns it and must be checked before iterating.
        /// </summary>
        public List<string> DatabaseList { get; set; }
        public List<string> DatabaseUserList { get; set; }
        public List<string> OldDatabaseList { get; set; }
        public List<string> OldDatabaseUserList { get; set; }
        public bool IsAvailabilityGroup { get; set; }
    }

    public class ConnectivityPDto : StatusPDto
    {
        public bool IsConnected { get; set; }
        public bool IsAvailabilityGroup { get; set; }
    }

    public class DatabaseLoginsPDto : StatusPDto
    {
        public System.Collections.Generic.IList<string> DatabaseLogin { get; set; }
    }

    public class DatabasesPDto : StatusPDto
    {
        public System.Collections.Generic.IList<string> Databases { get; set; }
    }

    public class UsersPDto : StatusPDto
    {
        public System.Collections.Generic.IList<string> User { get; set; }
    }

    public class CreateDatabasePDto : DatabaseBasePDto
    {
        public double MaxLDFSize { get; set; }
        public double MaxMDFSize { get; set; }
        public bool RbxDatabase { get; set; }
    }

    public class BackupDatabasePDto : DatabaseBasePDto
    {
        public string BackupFileName { get; set; }
        public string DeviceDirectory { get; set; }
    }

    public class DatabaseSizePDto : StatusPDto
    {
        public double DBSize { get; set; }
    }

    public class DatabaseRootPath : StatusPDto
    {
        public string RootPath { get; set; }
    }

    /// <summary>
    /// Declares no members of its own, so it carries exactly the fields of DatabaseBasePDto under a
    /// separate type.
    /// </summary>
    public class MoveDatabase : DatabaseBasePDto
    {
    }
}
