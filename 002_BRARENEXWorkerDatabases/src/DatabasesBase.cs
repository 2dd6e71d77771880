/*
 * Defines the operations that each database-server implementation must provide for provisioning,
 * such as creating and deleting databases and logins, backup, restore and size queries. It also
 * holds one batch backup routine shared by all implementations. RbxBackupDatabaseServer walks the
 * requested databases and hands each one to the private helper. The helper fills a
 * BackupDatabasePDto and calls the subclass's BackupDatabase. Each failure comes back as an error
 * or exception entry, and all entries are merged into one RbxErrorsPDto summary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Databases;
using BRARENEX.Common.Provisioning.Dtos.Rbx;
using BRARENEX.Worker.IO;

namespace BRARENEX.Worker.Databases
{
    public abstract class DatabasesBase
    {
        /// <summary>
        /// Get reference to logger
        /// </summary>
        protected HcLogger _log;
		/// <summary>
		/// Runs for every subclass, so _log is set before any shared or derived method can log.
		/// </summary>
		protected DatabasesBase()
		{
			_log = HcLoggerManager.GetInstance().Logger(HcLoggerManager.HclogTypes.Databases);
		}

        public abstract ConnectivityPDto CheckConnectivity(DatabaseBasePDto databaseBase);
        public abstract StatusPDto CreateDatabase(CreateDatabasePDto createDatabase);
        public abstract StatusPDto DeleteDatabase(DatabaseBasePDto databaseBase);
        public abstract StatusPDto CreateLogin(DatabaseBasePDto databaseBase);
        public abstract StatusPDto DeleteLogin(DatabaseBasePDto databaseBase);
        public abstract StatusPDto AddLoginToDatabase(DatabaseBasePDto databaseBase);
        public abstract StatusPDto RemoveLoginFromDatabase(DatabaseBasePDto databaseBase);
        public abstract DatabaseLoginsPDto GetDatabaseLogins(DatabaseBasePDto databaseBase);
        public abstract DatabasesPDto GetDatabases(DatabaseBasePDto databaseBase);
        public abstract StatusPDto ChangeUserPassword(DatabaseBasePDto databaseBase);
        public abstract UsersPDto GetUserList(DatabaseBasePDto databaseBase);
        public abstract StatusPDto DatabaseExists(DatabaseBasePDto databaseBase);
        public abstract StatusPDto LoginExists(DatabaseBasePDto databaseBase);
        public abstract StatusPDto BackupDatabase(BackupDatabasePDto backupDatabaseBase);
        public abstract StatusPDto RestoreDatabase(DatabaseBasePDto databaseBase);
        public abstract DatabaseSizePDto GetDatabaseSize(DatabaseBasePDto databaseBase);
        public abstract DatabaseRootPath GetRootPath(DatabaseBasePDto databaseBase);
        public abstract StatusPDto ShrinkDatabase(DatabaseBasePDto databaseBase);
        public abstract StatusPDto MoveDatabase(MoveDatabase databaseBase);
        public abstract StatusPDto UpdateDatabaseSize(CreateDatabasePDto databaseBase);
        public abstract StatusPDto AssignUsersToDatabase(DatabaseBasePDto databaseBase);
        public abstract StatusPDto AssignDatabasestoUser(DatabaseBasePDto databaseBase);
        public abstract StatusPDto SyncAVGLogins(DatabaseBasePDto databaseBase);
        public abstract StatusPDto CheckLoginAVG(DatabaseBasePDto databaseBase);

        /// <summary>
        /// Count ends up as the number of database entries processed. ErrorCode and ErrorDesc are
        /// set only when at least one backup failed. A null database list yields a zero count with
        /// no error code.
        /// </summary>
        public RbxErrorsPDto RbxBackupDatabaseServer(RbxDatabasesPDto input)
        {
            var result = new RbxErrorsPDto { ErrorsList = new List<RbxErrorPDto>(), ExceptionsList = new List<RbxExceptionPDto>() };
            // Directory.CreateDirectory does nothing if the folder already exists, so repeated
            // runs to the same path are harmless.
            if (input.CreateFolder)
                Directory.CreateDirectory(input.BackupPath);
            // A null list is treated as empty, so no backups run.
            foreach (var database in input.DatabasesList ?? new List<RbxDatabasePDto>())
            {
                // The IP address is preferred when present; with IpAddress "" or null, ServerName
                // is used instead.
                var server = string.IsNullOrEmpty(database.IpAddress) ? database.ServerName : database.IpAddress;
                // A fresh DTO per database keeps values set by the helper from leaking into the
                // next iteration.
                var backup = new BackupDatabasePDto { Provider = input.DatabaseType, ServerName = database.ServerName, Port = database.Port };
                // Failures come back as lists rather than being thrown, so one bad database does
                // not stop the rest.
                var errors = BackupDatabaseServer(server, database.DatabaseName, input.BackupPath, database.AdminName, database.AdminPassword, backup);
                foreach (var error in errors.ErrorsList) result.ErrorsList.Add(error);
                foreach (var exception in errors.ExceptionsList) result.ExceptionsList.Add(exception);
                // Counted for every entry, whether its backup succeeded or not.
                result.Count++;
            }
            if (result.ErrorsList.Count + result.ExceptionsList.Count > 0)
            {
                result.ErrorCode = RbxBackupLogging.BackupFail;
                // Each database adds at most one error or exception, so with 2 failures among 5
                // entries this reads "2 of 5 database backups failed".
                result.ErrorDesc = (result.ErrorsList.Count + result.ExceptionsList.Count) + " of " + result.Count + " database backups failed";
            }
            return result;
        }

        /// <summary>
        /// Builds the backup request and runs it, turning a failed status into an error entry and a
        /// thrown exception into an exception entry. The backup file is named after the database,
        /// e.g. "shop" gives "shop.sql".
        /// </summary>
        private RbxErrorsPDto BackupDatabaseServer(string server, string dbname, string path, string sas, string pass, BackupDatabasePDto backupDatabase)
        {
            var errors = new RbxErrorsPDto { ErrorsList = new List<RbxErrorPDto>(), ExceptionsList = new List<RbxExceptionPDto>() };
            backupDatabase.IpAddress = server;
            backupDatabase.DatabaseName = dbname;
            backupDatabase.DeviceDirectory = path;
            backupDatabase.BackupFileName = dbname + ".sql";
            backupDatabase.AdminName = sas;
            backupDatabase.AdminPassword = pass;
            try
            {
                // Dispatches to the concrete subclass's implementation.
                var status = BackupDatabase(backupDatabase);
                // A non-success status is recorded with the status's own ErrorDesc as the
                // description.
                if (!status.IsSuccess)
                    errors.ErrorsList.Add(new RbxErrorPDto { RoleName = Rbx.DatabaseServerDisplayName, SourceName = server, MethodName = "BackupDatabase", Provider = backupDatabase.Provider, Status = RbxBackupLogging.BackupFail, ObjectName = dbname, ErrorDescription = status.ErrorDesc });
            }
            catch (Exception e)
            {
                // The exception is logged and recorded but not rethrown, so the caller's loop
                // continues.
                _log.LogError(e.Message, e.StackTrace);
                errors.ExceptionsList.Add(new RbxExceptionPDto { ExceptionMsg = e.Message, ExceptionType = e.GetType().FullName, SourceName = server, MethodName = "BackupDatabase" });
            }
            return errors;
        }
    }
}
